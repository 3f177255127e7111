CREATE TABLE `cfdnotariosdet_tmp`(
  `IdOp` int(11) DEFAULT NULL,
  KEY `IdOp` (`IdOp`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci