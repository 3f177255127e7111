CREATE TABLE `cfddonataria_tmp`(
  `IdCFDFacturas` int(11) DEFAULT NULL,
  KEY `IdCFDFacturas` (`IdCFDFacturas`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci