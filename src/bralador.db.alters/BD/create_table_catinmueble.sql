CREATE TABLE `catinmueble_tmp`(
  `Clave` varchar(100) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL,
  KEY `Clave` (`Clave`),
  KEY `IdEmpresa` (`IdEmpresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci